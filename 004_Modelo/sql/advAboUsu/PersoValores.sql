-- advAboUsu: the values of the custom fields (idCampo of PersoCampos) of each record (codigo).
CREATE TABLE [dbo].[PersoValores] (
    [idCampo] int NULL,
    [codigo] bigint NULL,
    [valor] nvarchar(max) NULL
)
GO
