-- advAboUsu: the medical prescriptions of each patient (icodcli); the official data (code, number, batch, dispensing) are in the linked recetasXML row; id is the identity.
CREATE TABLE [dbo].[recetasMedicas] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcli] int NOT NULL,
    [icodusu] int NULL,
    [id_recetaXML] int NULL,
    [numero] int NULL,
    [fechaprescripcion] datetime NULL,
    [denominacion] nvarchar(255) NULL,
    [via] nvarchar(255) NULL,
    [formato] nvarchar(255) NULL,
    [duracion] nvarchar(255) NULL,
    [unidades] nvarchar(255) NULL,
    [dosificacion] nvarchar(255) NULL,
    [diagnostico] nvarchar(max) NULL,
    [instrucciones] nvarchar(max) NULL,
    [notas] nvarchar(max) NULL,
    CONSTRAINT [PK_recetasMedicas] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
