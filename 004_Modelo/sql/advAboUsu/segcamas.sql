-- advAboUsu: the bed history of each client (residences): room, floor, bed and the dates it was taken and left; id is the identity.
CREATE TABLE [dbo].[segcamas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NOT NULL,
    [idhabitacion] int NOT NULL,
    [numhabitacion] nvarchar(255) NULL,
    [numplanta] nvarchar(255) NULL,
    [fechaalta] datetime NOT NULL,
    [fechabaja] datetime NULL,
    [notas] nvarchar(max) NULL,
    [idcama] int NULL,
    [numcama] nvarchar(255) NULL,
    [tipocama] nvarchar(255) NULL,
    [tipohabitacion] nvarchar(255) NULL,
    CONSTRAINT [PK_segcamas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
