-- advAboCom: the recipients (client, address, delivery state, rejection) of each mass mailing message (idMandrillEnvio is mandrillEnvio.id); id is the identity.
CREATE TABLE [dbo].[mandrillDestinatarios] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idServicio] nvarchar(255) NULL,
    [icodcli] int NOT NULL,
    [idMandrillEnvio] int NOT NULL,
    [email] nvarchar(255) NULL,
    [estado] smallint NOT NULL,
    [motivoRechazo] nvarchar(255) NULL,
    [detallesRechazo] nvarchar(max) NULL,
    [fechaEnvio] datetime NULL,
    CONSTRAINT [PK_mandrillDestinatarios] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
