-- advAboCom: the users (icodsubusu) of each company (iempresa) whose history (actions) each operator (icodope) may see.
CREATE TABLE [dbo].[UsuariosHistoOperador] (
    [icodope] int NULL,
    [icodsubusu] int NULL,
    [iempresa] int NULL
)
GO
