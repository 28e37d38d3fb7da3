-- advAboCom: the events (tipo 0 opened, 1 link clicked; when, url, ip, agent, location) of each mass mailing recipient (idMandrillDestinatarios is mandrillDestinatarios.id); id is the identity.
CREATE TABLE [dbo].[mandrillEventos] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idMandrillDestinatarios] int NOT NULL,
    [tipo] smallint NOT NULL,
    [fecha] datetime NULL,
    [url] nvarchar(max) NULL,
    [ip] nvarchar(255) NULL,
    [user_agent] nvarchar(max) NULL,
    [location] nvarchar(255) NULL,
    CONSTRAINT [PK_mandrillEventos] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
