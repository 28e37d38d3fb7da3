-- advAboUsu: the partners (socios) of each company client, with shares, capital percentages and personal data; keyed by client and line.
CREATE TABLE [dbo].[sociesoc] (
    [icodcli] int NOT NULL,
    [linea] int NOT NULL,
    [socio] nvarchar(255) NULL,
    [acciones] int NULL,
    [porcapital] float NULL,
    [porcapitalcalc] float NULL,
    [nifsoc] nvarchar(255) NULL,
    [domiciliosoc] nvarchar(255) NULL,
    [fechanacsoc] datetime NULL,
    [sssoc] nvarchar(255) NULL,
    [valorpartic] float NULL,
    [fechacompra] datetime NULL,
    [numeracion] nvarchar(255) NULL,
    [codpostal] nvarchar(255) NULL,
    [poblacion] nvarchar(255) NULL,
    [provincia] nvarchar(255) NULL,
    [pais] nvarchar(255) NULL,
    [estadoCivil] nvarchar(255) NULL,
    [notas] nvarchar(max) NULL,
    [nacionalidad] nvarchar(255) NULL,
    CONSTRAINT [PK_sociesoc] PRIMARY KEY CLUSTERED ([icodcli] ASC, [linea] ASC)
)
GO
