-- advAboCom: the messages sent by mass-mailing campaigns (idCampana), filed like mail under a record (origen, dcto).
CREATE TABLE [dbo].[mailemailer] (
    [ano] int NULL,
    [asunto] nvarchar(255) NULL,
    [cc] nvarchar(255) NULL,
    [cco] nvarchar(255) NULL,
    [dcto] int NULL,
    [destinatario] nvarchar(255) NULL,
    [fecha] datetime NULL,
    [fechaseg] datetime NULL,
    [html] smallint NULL,
    [id] int NULL,
    [idCampana] int NULL,
    [interno] smallint NULL,
    [leido] smallint NULL,
    [lineaseg] int NULL,
    [Node] int NULL,
    [operador] int NULL,
    [origen] int NULL,
    [remitente] nvarchar(255) NULL,
    [texto] nvarchar(max) NULL,
    [tipo] int NULL,
    [usuario] int NULL,
    [fechadescarga] datetime NULL,
    [prioridad] nvarchar(255) NULL,
    [mensajeid] nvarchar(255) NULL
)
GO
