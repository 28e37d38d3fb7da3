-- advAboCom: each operator's (codope) sign-in (usuariodm, pwddm) for the document management service.
CREATE TABLE [dbo].[configDM] (
    [codope] int NOT NULL,
    [usuariodm] nvarchar(255) NULL,
    [pwddm] nvarchar(255) NULL,
    CONSTRAINT [PK_configDM] PRIMARY KEY CLUSTERED ([codope] ASC)
)
GO
