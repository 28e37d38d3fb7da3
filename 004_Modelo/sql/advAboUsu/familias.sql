-- advAboUsu: the families of articles (articulos.idfamilia), each with its subfamilies (subfamilias.idfamilia); id is the identity.
CREATE TABLE [dbo].[familias] (
    [id] int IDENTITY(1,1) NOT NULL,
    [nombre] nvarchar(255) NULL,
    CONSTRAINT [PK_familias] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
