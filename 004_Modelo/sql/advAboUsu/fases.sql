-- advAboUsu: the predefined phases a case can go through.
CREATE TABLE [dbo].[fases] (
    [id] int IDENTITY(1,1) NOT NULL,
    [descripcion] nvarchar(255) NULL,
    [tipo] nvarchar(255) NULL,
    CONSTRAINT [PK_fases] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
