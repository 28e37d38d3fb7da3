-- advAboUsu: the predefined projects of each category (idCategoria is proyectocategoria.id) that a new project can be made from, with how often each was used (utilizado, 0 on insert); id is the identity.
CREATE TABLE [dbo].[proyectopredefinido] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idCategoria] int NULL,
    [orden] int NULL,
    [referencia] nvarchar(255) NULL,
    [tipo] nvarchar(255) NULL,
    [descripcion] nvarchar(255) NULL,
    [grupousuario] nvarchar(255) NULL,
    [canal] nvarchar(255) NULL,
    [prioridad] nvarchar(255) NULL,
    [puntuacion] decimal(18, 4) NULL,
    [codusu] int NULL,
    [utilizado] int NOT NULL DEFAULT ((0)),
    [tiempopromedio] int NULL,
    [tiempomaximo] int NULL,
    CONSTRAINT [PK_proyectopredefinido] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
