-- advAboUsu: the documents attached to each received invoice (fk_id, the received invoice's id); id is the identity.
CREATE TABLE [dbo].[gastosimage] (
    [id] int IDENTITY(1,1) NOT NULL,
    [fk_id] int NOT NULL,
    [fecha] datetime NULL,
    [imagen] nvarchar(255) NULL,
    [descripcion] nvarchar(255) NULL,
    [fechaftp] datetime NULL,
    [subidoftp] smallint NULL,
    [ubicacion] nvarchar(255) NULL,
    [origen] int NULL,
    CONSTRAINT [PK_gastosimage] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
