-- advAboCom: each operator's (codope) rights in the web module, per permission code (codpermiso): access, new, edit, delete, see amounts.
CREATE TABLE [dbo].[permisosweb] (
    [codope] int NOT NULL,
    [codpermiso] nvarchar(255) NOT NULL,
    [acceso] bit NULL,
    [nueva] bit NULL,
    [editar] bit NULL,
    [eliminar] bit NULL,
    [importes] bit NULL,
    CONSTRAINT [PK_permisosweb] PRIMARY KEY CLUSTERED ([codope] ASC, [codpermiso] ASC)
)
GO
