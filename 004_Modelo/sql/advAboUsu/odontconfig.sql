-- advAboUsu: odontogram settings as text values by usuario, tabla and llave (for tabla 'TipoOdont'/'TipoPeriodont' usuario holds the chart's id and llave the tooth); id is the identity.
CREATE TABLE [dbo].[odontconfig] (
    [id] int IDENTITY(1,1) NOT NULL,
    [usuario] nvarchar(255) NULL,
    [tabla] nvarchar(255) NULL,
    [llave] nvarchar(255) NULL,
    [valor] nvarchar(255) NULL,
    CONSTRAINT [PK_odontconfig] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
