-- advAboUsu: the clients (clientes.icodcli) that grant a power of attorney (poderes.inumpoder).
CREATE TABLE [dbo].[podecli] (
    [inumpoder] int NOT NULL,
    [icodcliente] int NOT NULL,
    CONSTRAINT [PK_podecli] PRIMARY KEY CLUSTERED ([inumpoder] ASC, [icodcliente] ASC)
)
GO
