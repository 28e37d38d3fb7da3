-- advAboUsu: the fax folder tree, each folder under its parent (id_padre), with its kind and whether it may be deleted; id is the identity.
CREATE TABLE [dbo].[FaxArbolCarpetas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [id_padre] int NULL,
    [nombre] nvarchar(255) NULL,
    [tipo] int NULL,
    [borrable] bit NULL,
    CONSTRAINT [PK_FaxArbolCarpetas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
