-- advAboUsu: the third parties (icodclitercero) linked to each client (icodcli), both clientes.icodcli; id is the identity.
CREATE TABLE [dbo].[cliterceros] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NULL,
    [icodclitercero] int NULL,
    CONSTRAINT [PK_cliterceros] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
