-- advAboUsu: the payments on account (entregas a cuenta) recorded against each pro forma; the code only moves and deletes them by the pro forma's key.
CREATE TABLE [dbo].[profcuen] (
    [yearfact] int NOT NULL,
    [inumfactura] int NOT NULL,
    [codsubusu] int NOT NULL,
    [tipoprof] int NOT NULL
)
GO
