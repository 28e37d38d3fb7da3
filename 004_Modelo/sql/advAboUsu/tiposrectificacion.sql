-- advAboUsu: the correction types (tipos de rectificación) a corrective invoice or credit note can carry, by their text code (S by substitution, the credit note's; I by differences); id is the identity.
CREATE TABLE [dbo].[tiposrectificacion] (
    [id] int IDENTITY(1,1) NOT NULL,
    [codigo] nvarchar(255) NULL,
    [descripcion] nvarchar(255) NULL,
    CONSTRAINT [PK_tiposrectificacion] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
INSERT INTO [tiposrectificacion] ([codigo], [descripcion]) VALUES (N'S', N'Por sustitución')
GO
INSERT INTO [tiposrectificacion] ([codigo], [descripcion]) VALUES (N'I', N'Por diferencias')
GO
