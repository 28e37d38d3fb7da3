-- advAboCom: the sender addresses (direccion, nombre) each operator (CodOpe) may use for mass mailings; id is the identity.
CREATE TABLE [dbo].[mandrillSenders] (
    [id] int IDENTITY(1,1) NOT NULL,
    [CodOpe] int NOT NULL,
    [direccion] nvarchar(255) NULL,
    [nombre] nvarchar(255) NULL,
    CONSTRAINT [PK_mandrillSenders] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
