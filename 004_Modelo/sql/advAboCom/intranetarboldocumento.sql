-- advAboCom: the documents (path and name) hung from each node of the intranet tree (idintranetarbol is intranetarbol.id); id is the identity.
CREATE TABLE [dbo].[intranetarboldocumento] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idintranetarbol] int NULL,
    [rutadocumento] nvarchar(255) NULL,
    [nombredocumento] nvarchar(255) NULL,
    CONSTRAINT [PK_intranetarboldocumento] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
