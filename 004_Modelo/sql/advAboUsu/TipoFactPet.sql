-- advAboUsu: the invoice request types (tipos de factura por petición): description, issued/received types and texts, received flag and client; id is the identity.
CREATE TABLE [dbo].[TipoFactPet] (
    [id] int IDENTITY(1,1) NOT NULL,
    [sdescripcion] nvarchar(255) NULL,
    [itipoE] int NULL,
    [itipoR] int NULL,
    [stextoE] nvarchar(max) NULL,
    [stextoR] nvarchar(max) NULL,
    [ifrecibida] smallint NULL,
    [icodcliR] int NULL,
    CONSTRAINT [PK_TipoFactPet] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
