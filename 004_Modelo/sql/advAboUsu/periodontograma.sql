-- advAboUsu: the periodontograms (gum charts) of each patient (idPaciente = clientes.icodcli), with their diagnosis and anamnesis notes; id is the identity (the code reads it back as MAX(id)).
CREATE TABLE [dbo].[periodontograma] (
    [id] int IDENTITY(1,1) NOT NULL,
    [idPaciente] int NOT NULL,
    [fecha] datetime NOT NULL,
    [descripcion] nvarchar(255) NULL,
    [configuracion] nvarchar(max) NULL,
    [tipo] int NOT NULL,
    [horaInicio] datetime NULL,
    [horaFinal] datetime NULL,
    [tiempo] int NULL,
    [codusu] int NULL,
    [notas] nvarchar(max) NULL,
    [notasDiagnostico1] nvarchar(max) NULL,
    [notasDiagnostico2] nvarchar(max) NULL,
    [notasDiagnostico3] nvarchar(max) NULL,
    [notasAnamnesis1] nvarchar(max) NULL,
    [notasAnamnesis2] nvarchar(max) NULL,
    [notasAnamnesis3] nvarchar(max) NULL,
    [notasAnamnesis4] nvarchar(max) NULL,
    CONSTRAINT [PK_periodontograma] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
