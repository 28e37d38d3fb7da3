-- advAboCom: the download tickets (a guid valid until caducidad) that let a user fetch one file (rutacompleta).
CREATE TABLE [dbo].[ticketdescarga] (
    [guid] nvarchar(255) NOT NULL,
    [caducidad] datetime NOT NULL,
    [usuario] nvarchar(255) NULL,
    [rutacompleta] nvarchar(max) NULL,
    CONSTRAINT [PK_ticketdescarga] PRIMARY KEY CLUSTERED ([guid] ASC)
)
GO
