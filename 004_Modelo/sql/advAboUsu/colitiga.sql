-- advAboUsu: the co-litigants that can be linked to cases (expcolit); codcolit is given as the highest plus one.
CREATE TABLE [dbo].[colitiga] (
    [codcolit] int NOT NULL,
    [snombrecol] nvarchar(255) NULL,
    [sdomiciliocol] nvarchar(255) NULL,
    [spoblacioncol] nvarchar(255) NULL,
    [sprovinciacol] nvarchar(255) NULL,
    [scodpostalcol] nvarchar(255) NULL,
    [snifcol] nvarchar(255) NULL,
    [stelefonocol] nvarchar(255) NULL,
    [sfaxcol] nvarchar(255) NULL,
    [smovilcol] nvarchar(255) NULL,
    [telefono2] nvarchar(255) NULL,
    [telefono3] nvarchar(255) NULL,
    [email] nvarchar(255) NULL,
    [pagweb] nvarchar(255) NULL,
    [notas] nvarchar(max) NULL,
    [Nacionalidad] nvarchar(255) NULL,
    [cuentabanco] nvarchar(255) NULL,
    [sincronizar] smallint NULL,
    [sNombrePais] nvarchar(255) NULL,
    [usuario_cloud_auto] bit NOT NULL DEFAULT ((0)),
    [estado] nvarchar(255) NULL,
    CONSTRAINT [PK_colitiga] PRIMARY KEY CLUSTERED ([codcolit] ASC)
)
GO
