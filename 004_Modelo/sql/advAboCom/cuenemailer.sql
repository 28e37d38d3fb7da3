-- advAboCom: each operator's (icodope) mass-mailing accounts, keyed by operator and line (ilinea, the highest plus one).
CREATE TABLE [dbo].[cuenemailer] (
    [icodope] int NOT NULL,
    [ilinea] int NOT NULL,
    [NombreMail] nvarchar(255) NULL,
    [CuentaMail] nvarchar(255) NULL,
    [UsuarioMail] nvarchar(255) NULL,
    [ClaveMail] nvarchar(255) NULL,
    [Pop3Mail] nvarchar(255) NULL,
    [PuertoPopMail] int NULL,
    [PuertoSmtpMail] int NULL,
    [SmtpMail] nvarchar(255) NULL,
    [SmtpConClave] smallint NULL,
    [UsuarioSmtp] nvarchar(255) NULL,
    [claveSMTP] nvarchar(255) NULL,
    [Sincronizar] smallint NULL,
    [Predeterminada] smallint NULL,
    [MailCopia] smallint NULL,
    [MailCopiaDias] smallint NULL,
    [MailCopiaBorrar] smallint NULL,
    [MailCopiaQuitar] smallint NULL,
    [SmtpSSL] smallint NULL,
    [IMAPSSL] smallint NULL,
    [TpoEntreEnvio] int NOT NULL DEFAULT ((0)),
    [smtpLegacy] bit NOT NULL DEFAULT ((0)),
    CONSTRAINT [PK_cuenemailer] PRIMARY KEY CLUSTERED ([icodope] ASC, [ilinea] ASC)
)
GO
