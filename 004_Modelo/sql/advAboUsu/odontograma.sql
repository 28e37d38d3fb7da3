-- advAboUsu: the odontograms (tooth charts) of each patient (idPaciente = clientes.icodcli), with the budget (proforma of tipoprof tipoprofpresu, always 2) that each one belongs to and the treatment plan flag; id is the identity.
CREATE TABLE [dbo].[odontograma] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idPaciente] int NOT NULL,
    [fecha] datetime NOT NULL,
    [descripcion] nvarchar(255) NULL,
    [configuracion] nvarchar(max) NULL,
    [tipo] int NOT NULL,
    [codusu] int NULL,
    [yearpresu] int NULL,
    [inumpresu] int NULL,
    [codusupresu] int NULL,
    [plantratamiento] int NULL,
    [tipoprofpresu] int NULL DEFAULT ((2)),
    CONSTRAINT [PK_odontograma] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
