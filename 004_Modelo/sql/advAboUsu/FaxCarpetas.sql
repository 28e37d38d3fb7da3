-- advAboUsu: the folder (FaxArbolCarpetas.id) each fax (Fax.id) is filed in; id is the identity.
CREATE TABLE [dbo].[FaxCarpetas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [id_fax] int NULL,
    [id_faxarbolcarpetas] int NULL,
    CONSTRAINT [PK_FaxCarpetas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
