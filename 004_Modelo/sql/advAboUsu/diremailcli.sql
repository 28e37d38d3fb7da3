-- advAboUsu: each client's e-mail addresses, keyed by client and line.
CREATE TABLE [dbo].[diremailcli] (
    [icodcli] int NOT NULL,
    [linea] int NOT NULL,
    [email] nvarchar(255) NULL,
    [principal] smallint NULL,
    [estado] nvarchar(255) NULL,
    [fechamodif] datetime NULL,
    CONSTRAINT [PK_diremailcli] PRIMARY KEY CLUSTERED ([icodcli] ASC, [linea] ASC)
)
GO
