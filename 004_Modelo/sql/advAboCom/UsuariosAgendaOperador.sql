-- advAboCom: the users (icodsubusu) of each company (iempresa) whose agenda each operator (icodope) sees.
CREATE TABLE [dbo].[UsuariosAgendaOperador] (
    [icodope] int NULL,
    [icodsubusu] int NULL,
    [iempresa] int NULL
)
GO
