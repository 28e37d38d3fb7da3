-- advAboUsu: the funders (icodclifinanciador) of each client (icodcli), both clientes.icodcli; id is the identity.
CREATE TABLE [dbo].[clifinanciador] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NULL,
    [icodclifinanciador] int NULL,
    CONSTRAINT [PK_clifinanciador] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
