-- advAboUsu: the sofas of the residence's rooms (number, type, enabled flag, room id_habitacion); id is the identity.
CREATE TABLE [dbo].[sofas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [numsofa] nvarchar(255) NULL,
    [habilitada] bit NOT NULL DEFAULT ((0)),
    [tiposofa] nvarchar(255) NULL,
    [id_habitacion] int NULL,
    CONSTRAINT [PK_sofas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
