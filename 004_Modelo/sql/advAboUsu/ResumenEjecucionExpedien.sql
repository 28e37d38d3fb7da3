-- advAboUsu: the enforcement summary (resumen de ejecución) of a case: judgment, execution, seizure and auction dates, entity, expert and notes; one row per case.
CREATE TABLE [dbo].[ResumenEjecucionExpedien] (
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [fechaSentencia] datetime NULL,
    [fechaNotificacionSentencia] datetime NULL,
    [fechaSolicitudEjecucion] datetime NULL,
    [fechaAutoDespachando] datetime NULL,
    [fechaDiligencia] datetime NULL,
    [fechaSubasta] datetime NULL,
    [entidad] nvarchar(255) NULL,
    [perito] nvarchar(255) NULL,
    [fechaNombramiento] datetime NULL,
    [fechaAceptacion] datetime NULL,
    [notas] nvarchar(max) NULL,
    CONSTRAINT [PK_ResumenEjecucionExpedien] PRIMARY KEY CLUSTERED ([inumexp] ASC, [iyear] ASC)
)
GO
