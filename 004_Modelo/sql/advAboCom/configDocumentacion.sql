-- advAboCom: each operator's settings of the document manager (parametro = valor).
CREATE TABLE [dbo].[configDocumentacion] (
    [id] int IDENTITY(1,1) NOT NULL,
    [codope] int NULL,
    [parametro] nvarchar(255) NULL,
    [valor] nvarchar(max) NULL,
    CONSTRAINT [PK_configDocumentacion] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
