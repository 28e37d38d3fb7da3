-- advAboUsu: the numbering counters of the received-invoice series (contador per serie); id is the identity.
CREATE TABLE [dbo].[contFacRecSerie] (
    [id] int IDENTITY(1,1) NOT NULL,
    [serie] nvarchar(255) NULL,
    [contador] int NULL,
    CONSTRAINT [PK_contFacRecSerie] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
