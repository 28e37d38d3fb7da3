-- advAboUsu: the agenda availability of each user (subusu): how many appointments (totalcitas) each slot time (hora) takes.
CREATE TABLE [dbo].[disponibilidadUsuarios] (
    [id] int IDENTITY(1,1) NOT NULL,
    [subusu] int NOT NULL,
    [hora] datetime NOT NULL,
    [totalcitas] int NOT NULL,
    CONSTRAINT [PK_disponibilidadUsuarios] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
