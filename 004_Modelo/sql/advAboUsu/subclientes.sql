-- advAboUsu: the sub-clients (icodsubcli) that hang from a main client (icodcli); id is the identity.
CREATE TABLE [dbo].[subclientes] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NULL,
    [icodsubcli] int NULL,
    CONSTRAINT [PK_subclientes] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
