-- advAboCom: each company's (icodprocu = company number) virtual switchboard: its phone number and the provider's API keys.
CREATE TABLE [dbo].[configCentralitaVirtual] (
    [icodprocu] int NOT NULL,
    [telefonoCentralita] nvarchar(255) NULL,
    [apiKey] nvarchar(255) NULL,
    [secretKey] nvarchar(255) NULL,
    CONSTRAINT [PK_configCentralitaVirtual] PRIMARY KEY CLUSTERED ([icodprocu] ASC)
)
GO
