-- advAboUsu: which users (icodsubusu) have read each history entry (idactuacion, of segexp when expediente is 1, of segcli otherwise); id is the identity.
CREATE TABLE [dbo].[segleido] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idactuacion] int NOT NULL,
    [icodsubusu] int NOT NULL,
    [expediente] bit NOT NULL,
    CONSTRAINT [PK_segleido] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
