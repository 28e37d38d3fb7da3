-- advAboUsu: the fields that must be filled before a record of each origin is saved; idcampo is the identity.
CREATE TABLE [dbo].[CamposObligatorios] (
    [idcampo] int IDENTITY(1,1) NOT NULL,
    [origen] nvarchar(255) NULL,
    [nombre] nvarchar(255) NULL,
    [etiqueta] nvarchar(255) NULL,
    [activo] bit NULL,
    CONSTRAINT [PK_CamposObligatorios] PRIMARY KEY CLUSTERED ([idcampo] ASC)
)
GO
