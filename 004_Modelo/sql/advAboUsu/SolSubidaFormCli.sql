-- advAboUsu: the files a client form asks the client to upload (idFormCli), with name and comment; id is the identity.
CREATE TABLE [dbo].[SolSubidaFormCli] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idFormCli] int NULL,
    [nombre] nvarchar(255) NULL,
    [comentario] nvarchar(max) NULL,
    CONSTRAINT [PK_SolSubidaFormCli] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
