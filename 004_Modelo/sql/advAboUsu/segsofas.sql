-- advAboUsu: the sofa history of each client (residences): room, floor, sofa and the dates it was taken and left; id is the identity.
CREATE TABLE [dbo].[segsofas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NOT NULL,
    [idhabitacion] int NOT NULL,
    [numhabitacion] nvarchar(255) NULL,
    [numplanta] nvarchar(255) NULL,
    [fechaalta] datetime NOT NULL,
    [fechabaja] datetime NULL,
    [notas] nvarchar(max) NULL,
    [idsofa] int NULL,
    [numsofa] nvarchar(255) NULL,
    [tiposofa] nvarchar(255) NULL,
    [tipohabitacion] nvarchar(255) NULL,
    CONSTRAINT [PK_segsofas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
