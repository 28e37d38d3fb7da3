-- advAboUsu: the values of the custom fields (idCampo of PersoCampos) that hold several values, one row each, of each record (codigo).
CREATE TABLE [dbo].[PersoValoresMul] (
    [idCampo] int NULL,
    [codigo] bigint NULL,
    [valor] nvarchar(max) NULL
)
GO
