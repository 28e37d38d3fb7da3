-- advAboCom: the rules that create client (web) users automatically for each company: user type, when and by which criterion, the mail account that notifies them and the permissions granted; id is the identity.
CREATE TABLE [dbo].[UsuariosAuto] (
    [id] int IDENTITY(1,1) NOT NULL,
    [iCodEmpresa] int NOT NULL,
    [tipousuario] int NOT NULL,
    [crearAl] int NULL,
    [criterio] int NOT NULL,
    [destinatarioCorreo] int NULL,
    [iCodOpe_cuencorreo] int NULL,
    [iLinea_cuencorreo] int NULL,
    [X1] bit NOT NULL DEFAULT ((0)),
    [V3] bit NOT NULL DEFAULT ((0)),
    [V4] bit NOT NULL DEFAULT ((0)),
    [V5] bit NOT NULL DEFAULT ((0)),
    [V7] bit NOT NULL DEFAULT ((0)),
    [V8] bit NOT NULL DEFAULT ((0)),
    CONSTRAINT [PK_UsuariosAuto] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
