-- advAboUsu: the tables of the company's database that can be audited (logged in AuditLog), by name, and whether they are; id is the identity.
CREATE TABLE [dbo].[AuditTablas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [nomTabla] nvarchar(255) NULL,
    [esAuditada] bit NULL,
    CONSTRAINT [PK_AuditTablas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
