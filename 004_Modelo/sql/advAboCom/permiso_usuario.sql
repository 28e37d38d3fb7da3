-- advAboCom: the permissions (permiso, valor) of a user (codusu), of an automatic user (codusuauto) or of a permission template (codplantilla); ipermisousuario is the identity.
CREATE TABLE [dbo].[permiso_usuario] (
    [ipermisousuario] int IDENTITY(1,1) NOT NULL,
    [codusu] int NULL,
    [codusuauto] int NULL,
    [codplantilla] int NULL,
    [permiso] int NOT NULL,
    [valor] int NULL,
    CONSTRAINT [PK_permiso_usuario] PRIMARY KEY CLUSTERED ([ipermisousuario] ASC)
)
GO
