-- advAboUsu: the states an appointment or action can be in, per table (tabla), with colour and order; id is the identity.
CREATE TABLE [dbo].[estadosCita] (
    [id] smallint IDENTITY(1,1) NOT NULL,
    [descripcion] nvarchar(255) NULL,
    [color] int NULL,
    [tabla] smallint NULL,
    [activo] smallint NULL,
    [orden] smallint NULL,
    [mideTiempo] smallint NULL,
    [acturealizada] smallint NULL,
    CONSTRAINT [PK_estadosCita] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
