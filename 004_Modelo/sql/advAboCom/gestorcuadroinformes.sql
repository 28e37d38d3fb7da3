-- advAboCom: the scheduled mailings of a dashboard (idgestorCuadro = gestorcuadro.id) for a company: recipients, subject, mail account or internal-message operator, document kind; id is the identity.
CREATE TABLE [dbo].[gestorcuadroinformes] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idgestorCuadro] int NULL,
    [numEmpresa] int NULL,
    [icodope] int NULL,
    [icodopeMail] int NULL,
    [ilineaMail] int NULL,
    [idcodopeMenInt] int NULL,
    [destinatarioCorreo] nvarchar(max) NULL,
    [asunto] nvarchar(255) NULL,
    [esAdjunto] bit NULL,
    [tipoDocumento] int NULL,
    [tipoEnvio] int NULL,
    [medioEnvio] int NULL,
    CONSTRAINT [PK_gestorcuadroinformes] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
