-- advAboUsu: the document folders of each case (inumexp, iyear), nested by idpadre; idcarpeta is the identity.
CREATE TABLE [dbo].[carpetasDoc] (
    [idcarpeta] int IDENTITY(1,1) NOT NULL,
    [nombre] nvarchar(255) NULL,
    [inumexp] int NULL,
    [iyear] int NULL,
    [idpadre] int NULL,
    [tipo] int NULL,
    [permiso] smallint NULL,
    [idmaster] int NULL,
    [idArbolPredef] int NULL,
    CONSTRAINT [PK_carpetasDoc] PRIMARY KEY CLUSTERED ([idcarpeta] ASC)
)
GO
