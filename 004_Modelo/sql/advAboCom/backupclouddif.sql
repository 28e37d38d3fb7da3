-- advAboCom: the differential backups made on top of a full one (id_backup = backupcloud.id), cloud = 1 for those kept in the cloud; id is the identity.
CREATE TABLE [dbo].[backupclouddif] (
    [id] int IDENTITY(1,1) NOT NULL,
    [id_backup] int NULL,
    [nombre] nvarchar(255) NULL,
    [fecha] datetime NULL,
    [sizedir] float NULL,
    [sizebbdd] float NULL,
    [cloud] bit NULL,
    CONSTRAINT [PK_backupclouddif] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
