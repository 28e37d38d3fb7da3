-- advAboUsu: the company's named counters (the next number of each numbering, e.g. inumordenseg); id is the identity.
CREATE TABLE [dbo].[configcontadores] (
    [id] int IDENTITY(1,1) NOT NULL,
    [nombre] nvarchar(255) NULL,
    [valor] int NULL,
    CONSTRAINT [PK_configcontadores] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
