-- advAboUsu: the correction types (tipos de rectificación) a corrective invoice or credit note can carry; id is the identity.
CREATE TABLE [dbo].[tiposrectificacion] (
    [id] int IDENTITY(1,1) NOT NULL,
    [codigo] nvarchar(255) NULL,
    [descripcion] nvarchar(255) NULL,
    CONSTRAINT [PK_tiposrectificacion] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
