-- advAboUsu: the users (subusu.icodsubusu) assigned to each opportunity (icodopor), with their commission share.
CREATE TABLE [dbo].[oporusu] (
    [icodopor] int NOT NULL,
    [icodsubusu] int NOT NULL,
    [porcentaje] real NULL,
    CONSTRAINT [PK_oporusu] PRIMARY KEY CLUSTERED ([icodopor] ASC, [icodsubusu] ASC)
)
GO
