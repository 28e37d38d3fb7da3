-- advAboUsu: the other parties of an opportunity (icodopor): party type (tipo) and its record's code, role and principal mark; id is the identity.
CREATE TABLE [dbo].[oporIntervinientes] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodopor] int NOT NULL,
    [tipo] int NOT NULL,
    [codigo] int NOT NULL,
    [rol] nvarchar(255) NULL,
    [principal] bit NOT NULL DEFAULT ((0)),
    CONSTRAINT [PK_oporIntervinientes] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
