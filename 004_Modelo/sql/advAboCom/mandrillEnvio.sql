-- advAboCom: the messages (subject, html and text body, sender) sent in each mass mailing campaign (idMandrillCampana is mandrillCampana.id); id is the identity.
CREATE TABLE [dbo].[mandrillEnvio] (
    [id] int IDENTITY(1,1) NOT NULL,
    [asunto] nvarchar(255) NULL,
    [html] nvarchar(max) NULL,
    [texto] nvarchar(max) NULL,
    [idMandrillCampana] int NOT NULL,
    [idMailplantillasemailer] int NULL,
    [idMandrillSenders] int NULL,
    CONSTRAINT [PK_mandrillEnvio] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
