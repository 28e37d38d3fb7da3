-- advAboUsu: the kinds of matter (tipo de asunto) a case can be.
CREATE TABLE [dbo].[tipoasun] (
    [codigo] int IDENTITY(1,1) NOT NULL,
    [tipoasunto] nvarchar(255) NULL,
    [orden] int NULL,
    [indice] int NULL,
    CONSTRAINT [PK_tipoasun] PRIMARY KEY CLUSTERED ([codigo] ASC)
)
GO
