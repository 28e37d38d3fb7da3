-- advAboUsu: the image-report templates of the image manager: predefined ones, or reports filed under a client (icodcli) or case (inumexp, iyear); id is the identity.
CREATE TABLE [dbo].[gesimagplantilla] (
    [id] int IDENTITY(1,1) NOT NULL,
    [codusu] int NOT NULL DEFAULT ((0)),
    [descripcion] nvarchar(255) NULL,
    [fecha] datetime NULL,
    [icodcli] int NULL,
    [inumexp] int NULL,
    [iyear] int NULL,
    [notas] nvarchar(max) NULL,
    [tipo] nvarchar(255) NULL,
    CONSTRAINT [PK_gesimagplantilla] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
