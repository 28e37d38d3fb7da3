-- advAboCom: the folders (ruta) of the mail template tree; id is the identity.
CREATE TABLE [dbo].[mailarbolplantillas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [ruta] nvarchar(255) NULL,
    [nombre] nvarchar(255) NULL,
    CONSTRAINT [PK_mailarbolplantillas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
