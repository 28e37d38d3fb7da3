-- advAboUsu: the predefined objectives (sdescripcion) offered for the client history; id is the identity.
CREATE TABLE [dbo].[objetivospredef] (
    [id] int IDENTITY(1,1) NOT NULL,
    [sdescripcion] nvarchar(255) NULL,
    CONSTRAINT [PK_objetivospredef] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
