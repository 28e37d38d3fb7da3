-- advAboCom: the tree of tabs that hold the predefined actions (class, type, group), each under its parent (padre, 0 for a root); id is the identity.
CREATE TABLE [dbo].[pestanasActuPredef] (
    [id] int IDENTITY(1,1) NOT NULL,
    [padre] int NULL,
    [snombre] nvarchar(255) NULL,
    CONSTRAINT [PK_pestanasActuPredef] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
