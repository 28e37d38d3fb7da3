-- advAboUsu: each client's values (valor) for the profile fields (idcampo), one row per client and field.
CREATE TABLE [dbo].[cliValoresPerfil] (
    [icodcli] int NOT NULL,
    [idcampo] int NULL,
    [valor] nvarchar(max) NULL
)
GO
