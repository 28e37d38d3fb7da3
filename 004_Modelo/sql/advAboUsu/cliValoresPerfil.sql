-- advAboUsu: each client's values (valor) for the profile fields (idcampo), one row per client and field; campo is only named by the unused multi-value insert.
CREATE TABLE [dbo].[cliValoresPerfil] (
    [icodcli] int NOT NULL,
    [idcampo] int NULL,
    [campo] int NULL,
    [valor] nvarchar(max) NULL
)
GO
