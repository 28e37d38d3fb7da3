-- advAboUsu: how each party (icod, of the kind tipoimplicado: client, opposing party, lawyer, court agent) is to be sent each kind of communication (tipocomunicacion: letter, mail, fax), with the template chosen for it (idplantilla); id is the identity.
CREATE TABLE [dbo].[Comunicaciones] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icod] int NOT NULL,
    [tipocomunicacion] int NOT NULL,
    [tipoimplicado] int NOT NULL,
    [idplantilla] int NULL,
    CONSTRAINT [PK_Comunicaciones] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
