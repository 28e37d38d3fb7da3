-- advAboUsu: the rooms (number, floor, kind) that sofas (sofas.id_habitacion) stand in; id is the identity.
CREATE TABLE [dbo].[habitaciones] (
    [id] int IDENTITY(1,1) NOT NULL,
    [numhabitacion] nvarchar(255) NULL,
    [numplanta] nvarchar(255) NULL,
    [tipohabitacion] nvarchar(255) NULL,
    CONSTRAINT [PK_habitaciones] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
