-- advAboUsu: the links between a treatment action (icodcliTratamiento, dfechaactTratamiento, lineaTratamiento) and the client action that collected it (icodcliCobro, dfechaactCobro, lineaCobro); id is the identity.
CREATE TABLE [dbo].[cobrosTratamientos] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcliTratamiento] int NULL,
    [dfechaactTratamiento] datetime NULL,
    [lineaTratamiento] int NULL,
    [icodcliCobro] int NULL,
    [dfechaactCobro] datetime NULL,
    [lineaCobro] int NULL,
    CONSTRAINT [PK_cobrosTratamientos] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
