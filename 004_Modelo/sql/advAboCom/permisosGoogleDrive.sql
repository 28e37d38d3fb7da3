-- advAboCom: the cloud-drive accounts (cuenta) the uploaded documents are shared with; modificar grants write rights; id is the identity.
CREATE TABLE [dbo].[permisosGoogleDrive] (
    [id] int IDENTITY(1,1) NOT NULL,
    [cuenta] nvarchar(255) NULL,
    [modificar] bit NULL,
    CONSTRAINT [PK_permisosGoogleDrive] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
