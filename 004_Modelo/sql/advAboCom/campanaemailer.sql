-- advAboCom: the mass-mailing campaigns of each company (usuario = company number), by date, name and notes; mailemailer.idCampana points to id, the identity.
CREATE TABLE [dbo].[campanaemailer] (
    [id] int IDENTITY(1,1) NOT NULL,
    [usuario] int NULL,
    [fecha] datetime NULL,
    [nombre] nvarchar(255) NULL,
    [notas] nvarchar(max) NULL,
    CONSTRAINT [PK_campanaemailer] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
