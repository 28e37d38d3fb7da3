-- advAboUsu: the other parties of a case file (inumexp, iyear): party type (tipo) and its record's code, role and principal mark; id is the identity.
CREATE TABLE [dbo].[expIntervinientes] (
    [id] int IDENTITY(1,1) NOT NULL,
    [inumexp] int NOT NULL,
    [iyear] int NOT NULL,
    [tipo] int NOT NULL,
    [codigo] int NOT NULL,
    [rol] nvarchar(255) NULL,
    [principal] bit NOT NULL DEFAULT ((0)),
    CONSTRAINT [PK_expIntervinientes] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
