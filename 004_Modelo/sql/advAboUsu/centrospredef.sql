-- advAboUsu: the company's centres (centros), each with its cash account; id is the identity.
CREATE TABLE [dbo].[centrospredef] (
    [id] int IDENTITY(1,1) NOT NULL,
    [sdescripcion] nvarchar(255) NULL,
    [ctaCaja] nvarchar(255) NULL,
    CONSTRAINT [PK_centrospredef] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
