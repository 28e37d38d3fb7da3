-- advAboCom: the mail templates of the mass mailing (emailer), by group; same columns as mailplantillas; id is the identity.
CREATE TABLE [dbo].[mailplantillasemailer] (
    [id] int IDENTITY(1,1) NOT NULL,
    [nombre] nvarchar(255) NULL,
    [ubicacion] nvarchar(255) NULL,
    [operador] int NULL,
    [grupo] nvarchar(255) NULL,
    [asunto] nvarchar(255) NULL,
    [texto] nvarchar(max) NULL,
    [favorito] bit NULL,
    CONSTRAINT [PK_mailplantillasemailer] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
