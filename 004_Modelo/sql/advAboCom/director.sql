-- advAboCom: the installation's companies (icodprocu is the company number); company 1 ships, as the program starts in it.
CREATE TABLE [dbo].[director] (
    [icodprocu] int NOT NULL,
    [snombreprocu] nvarchar(100) NULL,
    [nif] nvarchar(20) NULL,
    [direccion] nvarchar(100) NULL,
    [codpostal] nvarchar(10) NULL,
    [poblacion] nvarchar(50) NULL,
    [provincia] nvarchar(50) NULL,
    [idPais] int NULL,
    [telefono] nvarchar(30) NULL,
    [fax] nvarchar(30) NULL,
    [email] nvarchar(100) NULL,
    [sincronizadoValoracionesWeb] int NULL,
    [codigoEmpresaSage] int NULL,
    CONSTRAINT [PK_director] PRIMARY KEY CLUSTERED ([icodprocu] ASC)
)
GO
INSERT INTO [director] ([icodprocu], [snombreprocu]) VALUES (1, 'Empresa 1')
GO
