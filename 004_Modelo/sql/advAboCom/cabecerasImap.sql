-- advAboCom: the headers of the messages of each IMAP folder (idTreeviewImap), keyed by folder and message UID (id).
CREATE TABLE [dbo].[cabecerasImap] (
    [id] int NOT NULL,
    [idTreeviewImap] int NOT NULL,
    [remitente] nvarchar(255) NULL,
    [destinatario] nvarchar(255) NULL,
    [asunto] nvarchar(255) NULL,
    [fecha] datetime NULL,
    [leido] smallint NULL,
    [prioridad] nvarchar(255) NULL,
    [adjuntos] int NULL,
    [marca] int NULL,
    [tipo] int NULL,
    [cc] nvarchar(255) NULL,
    CONSTRAINT [PK_cabecerasImap] PRIMARY KEY CLUSTERED ([idTreeviewImap] ASC, [id] ASC)
)
GO
