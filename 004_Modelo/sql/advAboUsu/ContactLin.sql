-- advAboUsu: the links of each contact person (ICodContacto = contacto.codcontacto) to one record: a client, opposing party, lawyer, court representative, collaborator, court, body, expert, bank or personal-file record; IcodCont is given as the highest plus one.
CREATE TABLE [dbo].[ContactLin] (
    [IcodCont] int NOT NULL,
    [Linea] int NOT NULL,
    [ICodContacto] int NULL,
    [IcodCli] int NULL,
    [IcodCliCon] int NULL,
    [ICodAbo] int NULL,
    [ICodPro] int NULL,
    [ICodColab] int NULL,
    [ICodJuzga] int NULL,
    [ICodOrgan] int NULL,
    [ICodPerito] int NULL,
    [ICodBanco] int NULL,
    [ICodPerso1] int NULL,
    [ICodPerso2] int NULL,
    [ICodPerso3] int NULL,
    [ICodPerso4] int NULL,
    [ICodPerso5] int NULL,
    [ICodPerso6] int NULL,
    [ICodPerso7] int NULL,
    [ICodPerso8] int NULL,
    [ICodPerso9] int NULL,
    [ICodPerso10] int NULL,
    [codigoContactoSage] int NULL,
    CONSTRAINT [PK_ContactLin] PRIMARY KEY CLUSTERED ([IcodCont] ASC, [Linea] ASC)
)
GO
