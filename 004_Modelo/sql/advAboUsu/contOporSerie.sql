-- advAboUsu: the numbering counters of the opportunity (offer and invoice) series (contador per serie), optionally per issuer (icodEmisor), supplier (icodproveedor) and invoice type (idtipofact); id is the identity.
CREATE TABLE [dbo].[contOporSerie] (
    [id] int IDENTITY(1,1) NOT NULL,
    [serie] nvarchar(255) NULL,
    [contador] int NULL,
    [icodEmisor] int NULL,
    [icodproveedor] int NULL,
    [idtipofact] int NULL,
    CONSTRAINT [PK_contOporSerie] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
