-- advAboUsu: the company's news items (nombre, texto); only those with habilitada are shown; icodnot is the identity.
CREATE TABLE [dbo].[noticias] (
    [icodnot] int IDENTITY(1,1) NOT NULL,
    [fecha] datetime NULL,
    [habilitada] bit NULL,
    [nombre] nvarchar(255) NULL,
    [texto] nvarchar(max) NULL,
    CONSTRAINT [PK_noticias] PRIMARY KEY CLUSTERED ([icodnot] ASC)
)
GO
