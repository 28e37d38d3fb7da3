-- advAboCom: the columns of the common database's tables that can be audited (logged in AuditLog), by table and column name, and whether they are; id is the identity.
CREATE TABLE [dbo].[AuditCampos] (
    [id] int IDENTITY(1,1) NOT NULL,
    [nomTabla] nvarchar(255) NULL,
    [nomCampo] nvarchar(255) NULL,
    [esAuditado] bit NULL,
    CONSTRAINT [PK_AuditCampos] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
