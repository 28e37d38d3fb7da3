-- advAboCom: the values kept by the query manager per table (tabla), key (llave) and item (dato); id is the identity.
CREATE TABLE [dbo].[gestorvalores] (
    [id] int IDENTITY(1,1) NOT NULL,
    [tabla] nvarchar(255) NULL,
    [llave] nvarchar(255) NULL,
    [dato] nvarchar(255) NULL,
    [valor] nvarchar(max) NULL,
    CONSTRAINT [PK_gestorvalores] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
