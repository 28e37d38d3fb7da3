-- advAboUsu: the clients (icodcli) linked to each opportunity (icodopor is oporcli.icodopor) besides its own; id is the identity.
CREATE TABLE [dbo].[oporRelcli] (
    [icodcli] int NOT NULL,
    [icodopor] int NOT NULL,
    [id] int IDENTITY(1,1) NOT NULL,
    CONSTRAINT [PK_oporRelcli] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
