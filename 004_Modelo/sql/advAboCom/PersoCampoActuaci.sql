-- advAboCom: the predefined action (idActuaci) created when a company's (icodprocu = numEmpresa) custom date field (idPersoCampo = PersoCampos.id) is filled; id is the identity.
CREATE TABLE [dbo].[PersoCampoActuaci] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodprocu] int NOT NULL,
    [idPersoCampo] int NOT NULL,
    [idActuaci] int NOT NULL,
    CONSTRAINT [PK_PersoCampoActuaci] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
