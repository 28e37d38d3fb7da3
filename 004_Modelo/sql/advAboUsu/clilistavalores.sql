-- advAboUsu: the values chosen for each client (icodcli) in a custom multi-value list field (campo), one row per value; id is the identity.
CREATE TABLE [dbo].[clilistavalores] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NULL,
    [campo] nvarchar(255) NULL,
    [valor] nvarchar(255) NULL,
    CONSTRAINT [PK_clilistavalores] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
