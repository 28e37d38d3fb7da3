-- advAboUsu: named dates of the company's configuration (nombre = valor); id is the identity.
CREATE TABLE [dbo].[configfechas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [nombre] nvarchar(255) NULL,
    [valor] datetime NULL,
    CONSTRAINT [PK_configfechas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
