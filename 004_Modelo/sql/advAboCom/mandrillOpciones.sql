-- advAboCom: the mass mailing settings of each operator (CodOpe): the service's API key and the default sender (idMandrillSenders is mandrillSenders.id).
CREATE TABLE [dbo].[mandrillOpciones] (
    [CodOpe] int NOT NULL,
    [apiKey] nvarchar(255) NULL,
    [idMandrillSenders] int NULL,
    CONSTRAINT [PK_mandrillOpciones] PRIMARY KEY CLUSTERED ([CodOpe] ASC)
)
GO
