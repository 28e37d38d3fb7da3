-- advAboUsu: named setting values (e.g. which predefined action an automatic action uses).
CREATE TABLE [dbo].[ConfigValores] (
    [id] int IDENTITY(1,1) NOT NULL,
    [nombre] nvarchar(255) NULL,
    [valor] int NULL,
    [valorstring] nvarchar(255) NULL,
    CONSTRAINT [PK_ConfigValores] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
