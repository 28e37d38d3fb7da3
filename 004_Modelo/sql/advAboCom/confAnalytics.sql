-- advAboCom: each operator's (codope) sign-in for the statistics service; id is the identity.
CREATE TABLE [dbo].[confAnalytics] (
    [id] int IDENTITY(1,1) NOT NULL,
    [codope] int NULL,
    [correo] nvarchar(255) NULL,
    [password] nvarchar(255) NULL,
    CONSTRAINT [PK_confAnalytics] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
