-- advAboCom: the records (origen, usuario = company, dcto, ano) and history actions (fechaseg, lineaseg) each mail message (idmail) is filed under.
CREATE TABLE [dbo].[mailasociacion] (
    [ano] int NULL,
    [dcto] int NULL,
    [fechaseg] datetime NULL,
    [idmail] int NULL,
    [lineaseg] int NULL,
    [origen] int NULL,
    [usuario] int NULL
)
GO
