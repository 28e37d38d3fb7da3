-- advAboCom: the full backups made of the installation (name, date, size of folders and database), cloud = 1 for those kept in the cloud; id is the identity.
CREATE TABLE [dbo].[backupcloud] (
    [id] int IDENTITY(1,1) NOT NULL,
    [nombre] nvarchar(255) NULL,
    [fecha] datetime NULL,
    [sizedir] float NULL,
    [sizebbdd] float NULL,
    [cloud] bit NULL,
    CONSTRAINT [PK_backupcloud] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
