-- advAboCom: the folders of the query-manager queries, by manager type, nested through idpadre, shared (codusu NULL) or a user's own; idcarpeta is the identity.
CREATE TABLE [dbo].[gestorcarpeta] (
    [idcarpeta] int IDENTITY(1,1) NOT NULL,
    [idtipogestor] int NOT NULL,
    [idpadre] int NULL,
    [codusu] int NULL,
    [nombre] nvarchar(255) NOT NULL,
    CONSTRAINT [PK_gestorcarpeta] PRIMARY KEY CLUSTERED ([idcarpeta] ASC)
)
GO
