-- advAboUsu: the parts of a payment on account (identrada) allocated to each tooth chart treatment line (idsegodont is segodont.id); id is the identity.
CREATE TABLE [dbo].[segodontentrada] (
    [id] int IDENTITY(1,1) NOT NULL,
    [identrada] int NULL,
    [idsegodont] int NOT NULL,
    [importe] decimal(18, 4) NOT NULL,
    [fecha] datetime NOT NULL,
    [codusu] int NULL,
    [formacobro] nvarchar(255) NULL,
    [ctacaja] nvarchar(255) NULL,
    [idprevcobro] int NULL,
    CONSTRAINT [PK_segodontentrada] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
