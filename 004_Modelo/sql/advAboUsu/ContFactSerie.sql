-- advAboUsu: the invoice counters of each series (serie), issuer and supplier; id is the identity.
CREATE TABLE [dbo].[ContFactSerie] (
    [contador] int NULL,
    [icodEmisor] int NULL,
    [icodproveedor] int NULL,
    [id] int IDENTITY(1,1) NOT NULL,
    [serie] nvarchar(255) NULL,
    [idtipofact] int NULL,
    CONSTRAINT [PK_ContFactSerie] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
