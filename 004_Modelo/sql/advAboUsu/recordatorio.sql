-- advAboUsu: the reminders an action (or predefined action) sends, by origin, addressee, kind, template and days after; id is the identity.
CREATE TABLE [dbo].[recordatorio] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idActuacion] int NOT NULL,
    [origen] smallint NOT NULL,
    [tipoDestinatario] smallint NOT NULL,
    [tipoRecordatorio] smallint NOT NULL,
    [plantilla] nvarchar(255) NULL,
    [idplantilla] int NULL,
    [plazoEnvio] int NOT NULL,
    [estado] smallint NOT NULL,
    CONSTRAINT [PK_recordatorio] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
