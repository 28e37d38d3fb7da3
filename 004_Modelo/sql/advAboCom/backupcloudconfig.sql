-- advAboCom: the cloud backup settings, one row (read with the first row): whether to back up to the cloud, the database and the folders, and the storage keys; id is the identity.
CREATE TABLE [dbo].[backupcloudconfig] (
    [id] int IDENTITY(1,1) NOT NULL,
    [accesskey] nvarchar(255) NULL,
    [cloud] bit NOT NULL,
    [copiabd] bit NOT NULL,
    [copiadir] bit NOT NULL,
    [secretkey] nvarchar(255) NULL,
    CONSTRAINT [PK_backupcloudconfig] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
