-- advAboUsu: the partial payments of an opportunity (icodopor) booked on an invoice line; id is the identity.
CREATE TABLE [dbo].[cobroParcialOporcli] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodopor] int NULL,
    [yearfact] int NULL,
    [inumfactura] int NULL,
    [codsubusu] int NULL,
    [serie] nvarchar(255) NULL,
    [fechaconcep] datetime NULL,
    [linea] int NULL,
    CONSTRAINT [PK_cobroParcialOporcli] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
