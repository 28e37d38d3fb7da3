-- advAboUsu: the predefined phases (fases) of each case type.
CREATE TABLE [dbo].[FasesTipoExp] (
    [Id_exp] int NOT NULL,
    [Id_fase] int NOT NULL,
    CONSTRAINT [PK_FasesTipoExp] PRIMARY KEY CLUSTERED ([Id_exp] ASC, [Id_fase] ASC)
)
GO
